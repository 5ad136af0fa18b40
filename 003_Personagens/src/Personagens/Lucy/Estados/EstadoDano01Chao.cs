/*
 * Plays the hit reaction on the ground. On entry all motion is cleared and Y is pinned to the
 * floor. A landing effect or a dragging effect is chosen by where the character was before the
 * hit. The character loses control on entry and gets it back on frame 9 while the animation still
 * runs. It returns to "Gingando" when the animation ends.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoDano01Chao : EstadoPersonagem
    {
        public EstadoDano01Chao(Personagem personagem)
            : base("Dano01Chao", "Dano01Chao", personagem)
        {
        }

        /// <summary>
        /// These actions can only start after frame 9, because before that the character is not
        /// controllable.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                {
                    "Especial2EmPe",
                    "Especial1EmPe",

                    "TrafBaixoTrasEmPe",
                    "TrafBaixoEmPe",
                    "TrafCimaEmPe",
                    "Agarrar",
                    "TrafFrenteEmPe",
                    "TrafTrasEmPe",
                    "TrafEmPe",

                    "PrepararDashTras",
                    "PrepararDashFrente",
                    "PrepararPuloTras",
                    "PrepararPuloFrente",
                    "PrepararPuloReto",

                    "DefenderAbaixada",
                    "DefenderEmPe",
                    "Abaixar",

                    "AndarFrente",
                    "AndarTras",
                };
        }

        protected override void OnInicializar()
        {
            personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f, true);
            this.personagem.Posicao = new Vector2(this.personagem.Posicao.X, this.cenario.AlturaChao);

            // EstaNoChao still holds the previous state's value here, because it is set true only
            // below. An airborne hit plays the landing sound and the Pouso spark. A grounded hit
            // adds the Arrastar spark at the current position and facing.
            if (!personagem.EstaNoChao)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
                this.telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            }
            else
            {
                this.telaLuta.InserirSpark(new Arrastar(personagem.Posicao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            }

            this.personagem.EstaControlavel = false;
            this.personagem.EstaNoChao = true;
        }

        public override void Update(int frameAtual)
        {
            this.personagem.AtualizarFisica();
            // Control comes back on frame 9, before the animation ends, so the listed actions can
            // cut the reaction short.
            if (frameAtual == 9)
            {
                this.personagem.EstaControlavel = true;
            }

            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
