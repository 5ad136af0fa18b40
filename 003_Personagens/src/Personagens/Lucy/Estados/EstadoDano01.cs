/*
 * Hit reaction for Lucy that handles both airborne and grounded hits. Each frame the physics
 * advances. A touchdown before frame 19 snaps her to the floor with a drag spark and sound.
 * Touching down from frame 12 through 18 then switches to Dano01Chao. Landing from the air at
 * frame 19 or later goes to Pousando with a landing spark. Control returns at frame 18.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoDano01 : EstadoPersonagem
    {
        public EstadoDano01(Personagem personagem) : base("Dano01", "Dano01", personagem)
        {
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial2NoAr",
                "TrafBaixoNoAr",
                "TrafFrenteNoAr",
                "TrafTrasNoAr",
                "TrafNoAr",
                "PuloParedeDaDireita",
                "PuloParedeDaEsquerda",
                "DefenderNoAr"
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;

            // A Y above the floor, that is smaller than AlturaChao, marks the hit as airborne.
            // Otherwise EstaNoChao keeps its previous value.
            if (personagem.Posicao.Y < cenario.AlturaChao)
                personagem.EstaNoChao = false;

            // A grounded hit carrying positive vertical velocity and acceleration has both zeroed,
            // so she does not fall through the floor.
            if (personagem.EstaNoChao && personagem.Velocidade.Y > 0 && personagem.Aceleracao.Y > 0)
            {
                personagem.Velocidade = new Vector2(personagem.Velocidade.X, 0);
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, 0);
            }
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            if (personagem.Posicao.Y < cenario.AlturaChao)
                personagem.EstaNoChao = false;

            // The landing block sets EstaNoChao to true, so the later Pousando branch cannot fire
            // on the same frame. For example, touching down at frame 15 plays "Aterrissagem" and
            // the Arrastar spark, and the following check then switches to Dano01Chao.
            if (personagem.Posicao.Y >= cenario.AlturaChao && !personagem.EstaNoChao && frameAtual < 19)
            {
                personagem.EstaNoChao = true;
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
                telaLuta.InserirSpark(new Arrastar(personagem.Posicao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
            }

            if (frameAtual == 18)
                personagem.EstaControlavel = true;

            // Covers frames 12 through 18. The return skips the grounded clamp and the Pousando
            // branch after the switch.
            if (frameAtual > 11 && frameAtual < 19 && personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Dano01Chao", 1);
                return;
            }

            // While grounded, vertical velocity is cleared and Y is pinned every frame, so her
            // remaining horizontal motion slides along the floor.
            if (personagem.EstaNoChao)
            {
                personagem.Velocidade = new Vector2(personagem.Velocidade.X, 0);
                personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
            }

            // Pousando is reached only when she is still flagged airborne, at or past the floor,
            // on frame 19 or later.
            if (personagem.EstaNoChao || personagem.Posicao.Y < cenario.AlturaChao || frameAtual < 19) return;
            personagem.ControladorEstados.TrocarEstado("Pousando", 1);
            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
