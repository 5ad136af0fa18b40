/*
 * Runs a standing upward attack with a down-held branch. Entry faces the opponent, removes control
 * and adds 10 Gana. The update reads the held vertical direction at FrameFinta. At FrameImpulso it
 * either switches to CancelarTrafCimaEmPe or launches the character with LucyB constants, a jump
 * spark, a random voice line and two sounds. After the launch, physics runs each frame until the
 * character reaches floor height, which leads to PousandoTrafCimaEmPe. A block during the move
 * plays a parry sound and sets 16 feint frames.
 */
using System;
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.LucyB.Acoes;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoTrafCimaEmPe : EstadoPersonagem
    {
        /// <summary>
        /// True when down was held at FrameFinta; it decides the branch taken at FrameImpulso.
        /// </summary>
        private bool finta;
        /// <summary>
        /// Two voice lines, one picked at random in ReproduzirFala.
        /// </summary>
        private readonly FalaEstado[] falas = new FalaEstado[]{new FalaEstado("032", 3), new FalaEstado("033", 3)};

        public EstadoTrafCimaEmPe(Personagem personagem) : base("TrafCimaEmPe", "XCimaTrafComeco", personagem) { }

        private float Gravidade => Constantes.LucyB.Float("TrafCimaEmPe.Gravidade");
        private float ImpulsoHorizontal => Constantes.LucyB.Float("TrafCimaEmPe.ImpulsoHorizontal");
        private float ImpulsoVertical => Constantes.LucyB.Float("TrafCimaEmPe.ImpulsoVertical");
        private int PrimeiroFrameCancel => Constantes.LucyB.Int("TrafCimaEmPe.PrimeiroFrameCancel");
        private int UltimoFrameCancel => Constantes.LucyB.Int("TrafCimaEmPe.UltimoFrameCancel");
        private int FrameFinta => Constantes.LucyB.Int("TrafCimaEmPe.FrameFinta");
        private int FrameImpulso => Constantes.LucyB.Int("TrafCimaEmPe.FrameImpulso");

        public override bool DeAtaque => true;

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are exclusive: with, say, 5 and 12, cancels are allowed on frames 6
            // through 11.
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }
        
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "Especial1NoAr", "Especial2EmPe", "Especial1EmPe",
                "PrepararDashTras", "PrepararDashFrente", "TrafBaixoEmPe", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe",
                "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr"
            };
        }

        protected override void OnInicializar()
        {
            CorrigirLado();
            personagem.EstaControlavel = false;
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameFinta)
            {
                finta = GetDirecionalVerticalSegurado() == DirecionalSegurado.Baixo;
            }

            if (frameAtual == FrameImpulso)
            {  
               if(finta)
               {
                   // Returning right away skips the launch and this frame's physics update.
                   personagem.ControladorEstados.TrocarEstado("CancelarTrafCimaEmPe");
                   return;
               }

               ControladorAnimacoes controladorAnimacoes = personagem.Sprite.ControladorAnimacoes;
               controladorAnimacoes.TrocarAnimacao("XCimaTrafContinua", false, 0);
               personagem.EstaNoChao = false;
               personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade);
               telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
               ReproduzirFala();
               Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
               Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            personagem.AtualizarFisica();

            // Before FrameImpulso the character has not left the ground, so the landing check
            // starts only after the launch. The switch happens once Posicao.Y is at or past
            // AlturaChao.
            if (frameAtual < FrameImpulso || personagem.Posicao.Y < cenario.AlturaChao) return;
            
            personagem.ControladorEstados.TrocarEstado("PousandoTrafCimaEmPe");            
        }

        private void ReproduzirFala()
        {
            // Next(falas.Length) yields 0 or 1 for the two entries, so the index is always in
            // range.
            int numeroFala = Servicos.Get<Random>().Next(falas.Length);
            personagem.ControladorFalas.ReproduzirFala(falas[numeroFala]);
        }

        protected override void OnDefendendo()
        {
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Parry 1").Play();
            personagem.FramesFinta = 16;
        }
    }
}
