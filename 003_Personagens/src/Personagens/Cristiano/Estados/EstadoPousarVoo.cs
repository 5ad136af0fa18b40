/*
 * Handles the moment a flying character touches down. On entry it marks the character as grounded
 * and controllable, clears the leftover motion, pins Y to the stage floor and corrects facing. It
 * also spawns a landing spark and plays the landing sound. Each update corrects facing again and
 * hands control to "Gingando" once the landing animation has finished.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoPousarVoo : EstadoPersonagem
    {
        public EstadoPousarVoo(Personagem personagem)
            : base("PousarVoo", "VooFimChao", personagem)
        {
        }

        /// <summary>
        /// Ids of the actions offered while landing. Every entry is a standing or ground action, so
        /// no air action is listed here.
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
                    "DefenderAbaixado",
                    "DefenderEmPe",
                    "Abaixar",
                    "AndarFrente",
                    "AndarTras"
                };
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaNoChao = true;
            this.personagem.EstaControlavel = true;

            // Clears the motion carried over from flight before Y is pinned to the floor height on
            // the next line. X is kept as it was.
            this.personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f, true);
            this.personagem.Posicao = new Vector2(this.personagem.Posicao.X, this.cenario.AlturaChao);

            this.CorrigirLado(false);

            // The spark and the sound run once, here on entry, and not in Update.
            this.telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }

        public override void Update(int frameAtual)
        {
            // Evita bug caso adversário dê sua altura original antes deste personagem 
            this.CorrigirLado();

            // Only the end of the animation leaves this state. Until then the character stays in
            // it, though it is already controllable.
            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
